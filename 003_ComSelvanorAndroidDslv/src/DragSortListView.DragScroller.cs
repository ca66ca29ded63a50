/*
 * Lets managed code create and drive the Java DragScroller, an inner class of DragSortListView
 * that implements Runnable, and lets Java reach managed overrides of it. Each managed member looks
 * up a JNI method ID once, keeps it in a static field and forwards the call to the Java object
 * behind Handle. Calls coming from Java land in the static n_ methods. Their delegates are built
 * lazily by the Get...Handler methods that each Register attribute names. Down, Stop and Up mirror
 * Java static int fields of the same names as compile-time constants.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']"
		[global::Android.Runtime.Register("com/selvanor/android/dslv/DragSortListView$DragScroller", DoNotGenerateAcw = true)]
		public partial class DragScroller : global::Java.Lang.Object, global::Java.Lang.IRunnable
		{
			// Metadata.xml XPath field reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']/field[@name='DOWN']"
			[Register ("DOWN")]
			public const int Down = (int)1;

			// Metadata.xml XPath field reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']/field[@name='STOP']"
			[Register ("STOP")]
			public const int Stop = (int)-1;

			// Metadata.xml XPath field reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']/field[@name='UP']"
			[Register ("UP")]
			public const int Up = (int)0;
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// Passing java_class_handle by ref lets FindClass fill it on the first read
					// and hand back the stored handle afterwards, so the lookup by class name is
					// not repeated.
					return JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$DragScroller", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType drive the dispatch test in every wrapper below.
			/// When GetType() equals ThresholdType the call uses normal virtual dispatch. Otherwise
			/// it is sent non-virtually to the implementation in ThresholdClass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (DragScroller); }
			}

			/// <summary>
			/// The runtime uses this constructor to wrap a Java object that already exists.
			/// transfer says whether the wrapper takes over the passed reference or leaves it with
			/// the caller.
			/// </summary>
			protected DragScroller (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']/constructor[@name='DragSortListView.DragScroller' and count(parameter)=1 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView']]"
			[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;)V", "")]
			public unsafe DragScroller (Com.Selvanor.Android.Dslv.DragSortListView __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero Handle means this managed object is already bound to a Java instance,
				// so a second Java object must not be made.
				if (Handle != IntPtr.Zero)
					return;

				// The only argument is the enclosing view, as
				// "(Lcom/selvanor/android/dslv/DragSortListView;)V" requires for an inner class.
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (__self);
				// A managed subclass has its own Java class registered for GetType(). The instance
				// is therefore created by type, so it belongs to that class and not to
				// DragScroller itself.
				if (GetType () != typeof (DragScroller)) {
					// StartCreateInstance allocates the Java object and FinishCreateInstance then
					// runs its constructor. Setting the handle in between binds the managed peer
					// first, so a callback made while the Java constructor runs can find it.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __p), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V", __p);
					return;
				}

				// Looked up the first time an exact DragScroller is constructed, then reused. The
				// subclass path above never needs it.
				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_ == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;)V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_, __p), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_, __p);
			}

			/// <summary>
			/// Holds the one delegate Java calls for isScrolling. Keeping it in a static field
			/// keeps it reachable for as long as the native side may point at it.
			/// </summary>
			static Delegate cb_isScrolling;
#pragma warning disable 0169
			static Delegate GetIsScrollingHandler ()
			{
				if (cb_isScrolling == null)
					cb_isScrolling = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsScrolling);
				return cb_isScrolling;
			}

			/// <summary>
			/// Entry point from Java. It finds the managed peer for native__this with
			/// DoNotTransfer, because the JNI caller still owns that reference, and returns
			/// IsScrolling, which may be a managed override.
			/// </summary>
			static bool n_IsScrolling (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.DragScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsScrolling;
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first read. A method ID taken from class_ref is valid for every
			/// instance, so one static copy serves them all.
			/// </summary>
			static IntPtr id_isScrolling;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']/method[@name='isScrolling' and count(parameter)=0]"
			[Register ("isScrolling", "()Z", "GetIsScrollingHandler")]
			public virtual unsafe bool IsScrolling {
				get {
					if (id_isScrolling == IntPtr.Zero)
						id_isScrolling = JNIEnv.GetMethodID (class_ref, "isScrolling", "()Z");
					// An exact DragScroller calls isScrolling virtually. A managed subclass takes
					// the non-virtual path to the Java code in ThresholdClass, because a virtual
					// call would come back through n_IsScrolling to the override and loop whenever
					// that override calls base. The non-virtual path looks up its method ID again
					// on every call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isScrolling);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isScrolling", "()Z"));
				}
			}

			static Delegate cb_getScrollDir;
#pragma warning disable 0169
			static Delegate GetGetScrollDirHandler ()
			{
				if (cb_getScrollDir == null)
					cb_getScrollDir = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetScrollDir);
				return cb_getScrollDir;
			}

			static int n_GetScrollDir (IntPtr jnienv, IntPtr native__this)
			{
				return Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.DragScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).ScrollDir;
			}
#pragma warning restore 0169

			/// <summary>
			/// "()I" means no arguments and an int result, which CallIntMethod returns unchanged.
			/// </summary>
			static IntPtr id_getScrollDir;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']/method[@name='getScrollDir' and count(parameter)=0]"
			[Register ("getScrollDir", "()I", "GetGetScrollDirHandler")]
			public virtual unsafe int ScrollDir {
				get {
					if (id_getScrollDir == IntPtr.Zero)
						id_getScrollDir = JNIEnv.GetMethodID (class_ref, "getScrollDir", "()I");
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getScrollDir);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getScrollDir", "()I"));
				}
			}

			static Delegate cb_run;
#pragma warning disable 0169
			static Delegate GetRunHandler ()
			{
				if (cb_run == null)
					cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
				return cb_run;
			}

			static void n_Run (IntPtr jnienv, IntPtr native__this)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.DragScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Run ();
			}
#pragma warning restore 0169

			static IntPtr id_run;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']/method[@name='run' and count(parameter)=0]"
			[Register ("run", "()V", "GetRunHandler")]
			public virtual unsafe void Run ()
			{
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
				// When a managed subclass calls base.Run(), the call lands here and goes
				// non-virtually to the Java run(), so it does not come back to the subclass's own
				// Run.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
			}

			static Delegate cb_startScrolling_I;
#pragma warning disable 0169
			static Delegate GetStartScrolling_IHandler ()
			{
				if (cb_startScrolling_I == null)
					cb_startScrolling_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_StartScrolling_I);
				return cb_startScrolling_I;
			}

			static void n_StartScrolling_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.DragScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StartScrolling (p0);
			}
#pragma warning restore 0169

			static IntPtr id_startScrolling_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']/method[@name='startScrolling' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("startScrolling", "(I)V", "GetStartScrolling_IHandler")]
			public virtual unsafe void StartScrolling (int p0)
			{
				if (id_startScrolling_I == IntPtr.Zero)
					id_startScrolling_I = JNIEnv.GetMethodID (class_ref, "startScrolling", "(I)V");
				// A single stack slot carries the int required by "(I)V". The block lives only for
				// this call, which is all the JNI call needs.
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_startScrolling_I, __p);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "startScrolling", "(I)V"), __p);
			}

			static Delegate cb_stopScrolling_Z;
#pragma warning disable 0169
			static Delegate GetStopScrolling_ZHandler ()
			{
				if (cb_stopScrolling_Z == null)
					cb_stopScrolling_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_StopScrolling_Z);
				return cb_stopScrolling_Z;
			}

			static void n_StopScrolling_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.DragScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopScrolling (p0);
			}
#pragma warning restore 0169

			static IntPtr id_stopScrolling_Z;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.DragScroller']/method[@name='stopScrolling' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("stopScrolling", "(Z)V", "GetStopScrolling_ZHandler")]
			public virtual unsafe void StopScrolling (bool p0)
			{
				if (id_stopScrolling_Z == IntPtr.Zero)
					id_stopScrolling_Z = JNIEnv.GetMethodID (class_ref, "stopScrolling", "(Z)V");
				// The bool is packed as a JNI boolean to match "(Z)V". n_StopScrolling_Z receives
				// the same value on the way back as a plain bool.
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_stopScrolling_Z, __p);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stopScrolling", "(Z)V"), __p);
			}

		}

	}
}
