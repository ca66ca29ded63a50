/*
 * Wraps the Java RemoveAnimator, another subclass of the Java SmoothAnimator inner class,
 * overriding OnStart, OnStop and OnUpdate. Each override keeps its own method ID looked up on
 * RemoveAnimator's class. Each one sends managed subclasses non-virtually to RemoveAnimator's Java
 * code, so a base call from an override ends there. Wrappers inherited from SmoothAnimator also
 * see this class through the ThresholdClass and ThresholdType overridden here.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='']/class[@name='DragSortListView.RemoveAnimator']"
		[global::Android.Runtime.Register("com/selvanor/android/dslv/DragSortListView$RemoveAnimator", DoNotGenerateAcw = true)]
		public partial class RemoveAnimator : global::Com.Selvanor.Android.Dslv.DragSortListView.SmoothAnimator
		{
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// Stores RemoveAnimator's class, separate from the base class handle because
					// of the new modifier.
					return JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$RemoveAnimator", ref java_class_handle);
				}
			}

			/// <summary>
			/// Read by both this file's wrappers and the inherited SmoothAnimator ones whenever the
			/// object is a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (RemoveAnimator); }
			}

			/// <summary>
			/// Wraps an existing Java RemoveAnimator handle. transfer decides who owns the passed
			/// reference.
			/// </summary>
			protected RemoveAnimator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='']/class[@name='DragSortListView.RemoveAnimator']/constructor[@name='DragSortListView.RemoveAnimator' and count(parameter)=3 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView'] and parameter[2][@type='float'] and parameter[3][@type='int']]"
			[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;FI)V", "")]
			public unsafe RemoveAnimator (Com.Selvanor.Android.Dslv.DragSortListView __self, float p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Already bound to a Java object, so construction stops here.
				if (Handle != IntPtr.Zero)
					return;

				// The enclosing view comes first, then the float and the int, as the inner-class
				// constructor "(Lcom/selvanor/android/dslv/DragSortListView;FI)V" requires.
				var __p = stackalloc JValue [3];
				__p [0] = new JValue (__self);
				__p [1] = new JValue (p1);
				__p [2] = new JValue (p2);
				// A managed subclass is created from its own registered Java class with the same
				// three arguments.
				if (GetType () != typeof (RemoveAnimator)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";FI)V", __p), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";FI)V", __p);
					return;
				}

				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;FI)V");
				// The wrapper takes the local reference from allocation, then runs the Java
				// constructor on it with the view, float and int.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI, __p), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI, __p);
			}

			static Delegate cb_onStart;
#pragma warning disable 0169
			static Delegate GetOnStartHandler ()
			{
				if (cb_onStart == null)
					cb_onStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStart);
				return cb_onStart;
			}

			static void n_OnStart (IntPtr jnienv, IntPtr native__this)
			{
				// Java's onStart on an object with a managed peer reaches OnStart here, which may
				// be overridden in managed code.
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.RemoveAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnStart ();
			}
#pragma warning restore 0169

			static IntPtr id_onStart;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.RemoveAnimator']/method[@name='onStart' and count(parameter)=0]"
			[Register ("onStart", "()V", "GetOnStartHandler")]
			public override unsafe void OnStart ()
			{
				if (id_onStart == IntPtr.Zero)
					id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
				// Virtual for an exact RemoveAnimator. Non-virtual to RemoveAnimator's own onStart
				// for a managed subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onStart);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStart", "()V"));
			}

			static Delegate cb_onStop;
#pragma warning disable 0169
			static Delegate GetOnStopHandler ()
			{
				if (cb_onStop == null)
					cb_onStop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStop);
				return cb_onStop;
			}

			static void n_OnStop (IntPtr jnienv, IntPtr native__this)
			{
				// Forwards Java's onStop to the managed OnStop of the peer.
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.RemoveAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnStop ();
			}
#pragma warning restore 0169

			static IntPtr id_onStop;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.RemoveAnimator']/method[@name='onStop' and count(parameter)=0]"
			[Register ("onStop", "()V", "GetOnStopHandler")]
			public override unsafe void OnStop ()
			{
				if (id_onStop == IntPtr.Zero)
					id_onStop = JNIEnv.GetMethodID (class_ref, "onStop", "()V");
				// The same dispatch split as OnStart. The non-virtual branch looks the method up
				// by name on each call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onStop);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStop", "()V"));
			}

			static Delegate cb_onUpdate_FF;
#pragma warning disable 0169
			static Delegate GetOnUpdate_FFHandler ()
			{
				if (cb_onUpdate_FF == null)
					cb_onUpdate_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_OnUpdate_FF);
				return cb_onUpdate_FF;
			}

			static void n_OnUpdate_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
			{
				// Both floats pass from Java to OnUpdate in their original order.
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.RemoveAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnUpdate (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_onUpdate_FF;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.RemoveAnimator']/method[@name='onUpdate' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
			[Register ("onUpdate", "(FF)V", "GetOnUpdate_FFHandler")]
			public override unsafe void OnUpdate (float p0, float p1)
			{
				if (id_onUpdate_FF == IntPtr.Zero)
					id_onUpdate_FF = JNIEnv.GetMethodID (class_ref, "onUpdate", "(FF)V");
				// Slot 0 gets p0 and slot 1 gets p1, matching "(FF)V".
				var __p = stackalloc JValue [2];
				__p [0] = new JValue (p0);
				__p [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onUpdate_FF, __p);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onUpdate", "(FF)V"), __p);
			}

		}

	}
}
