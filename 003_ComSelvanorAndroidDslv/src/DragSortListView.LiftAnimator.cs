/*
 * Wraps the Java LiftAnimator, a subclass of the Java SmoothAnimator inner class, and overrides
 * only OnStart and OnUpdate. Members it does not override, such as OnStop, Start and Cancel, use
 * SmoothAnimator's wrappers. Those wrappers read the ThresholdType and ThresholdClass overridden
 * here, so their dispatch still treats LiftAnimator as the base Java class. Construction takes the
 * enclosing view, a float and an int.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='']/class[@name='DragSortListView.LiftAnimator']"
		[global::Android.Runtime.Register("com/selvanor/android/dslv/DragSortListView$LiftAnimator", DoNotGenerateAcw = true)]
		public partial class LiftAnimator : global::Com.Selvanor.Android.Dslv.DragSortListView.SmoothAnimator
		{
			/// <summary>
			/// Hides SmoothAnimator's class handle so this type's lookups use LiftAnimator's Java
			/// class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$LiftAnimator", ref java_class_handle);
				}
			}

			/// <summary>
			/// Makes non-virtual calls from managed subclasses, including those in inherited
			/// SmoothAnimator wrappers, land on LiftAnimator's Java methods.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (LiftAnimator); }
			}

			protected LiftAnimator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='']/class[@name='DragSortListView.LiftAnimator']/constructor[@name='DragSortListView.LiftAnimator' and count(parameter)=3 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView'] and parameter[2][@type='float'] and parameter[3][@type='int']]"
			[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;FI)V", "")]
			public unsafe LiftAnimator (Com.Selvanor.Android.Dslv.DragSortListView __self, float p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// An existing Java peer means there is nothing to create.
				if (Handle != IntPtr.Zero)
					return;

				// Three slots hold the view, the float and the int in the order the Java
				// constructor takes them.
				var __p = stackalloc JValue [3];
				__p [0] = new JValue (__self);
				__p [1] = new JValue (p1);
				__p [2] = new JValue (p2);
				// For a further subclass, the signature is built from the declaring type. When
				// that type is DragSortListView, it matches
				// "(Lcom/selvanor/android/dslv/DragSortListView;FI)V".
				if (GetType () != typeof (LiftAnimator)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";FI)V", __p), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";FI)V", __p);
					return;
				}

				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;FI)V");
				// Allocation and construction are split, with the handle bound to this object in
				// between.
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
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.LiftAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnStart ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Looked up on LiftAnimator's class and not shared with SmoothAnimator's field of the
			/// same name.
			/// </summary>
			static IntPtr id_onStart;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.LiftAnimator']/method[@name='onStart' and count(parameter)=0]"
			[Register ("onStart", "()V", "GetOnStartHandler")]
			public override unsafe void OnStart ()
			{
				if (id_onStart == IntPtr.Zero)
					id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
				// An exact LiftAnimator lets Java dispatch onStart virtually. A managed subclass
				// goes non-virtually to LiftAnimator's Java onStart.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onStart);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onStart", "()V"));
			}

			static Delegate cb_onUpdate_FF;
#pragma warning disable 0169
			static Delegate GetOnUpdate_FFHandler ()
			{
				if (cb_onUpdate_FF == null)
					cb_onUpdate_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float, float>) n_OnUpdate_FF);
				return cb_onUpdate_FF;
			}

			/// <summary>
			/// Hands both floats from Java to OnUpdate unchanged, so a managed override of OnUpdate
			/// on a LiftAnimator subclass receives them.
			/// </summary>
			static void n_OnUpdate_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
			{
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.LiftAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnUpdate (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_onUpdate_FF;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.LiftAnimator']/method[@name='onUpdate' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
			[Register ("onUpdate", "(FF)V", "GetOnUpdate_FFHandler")]
			public override unsafe void OnUpdate (float p0, float p1)
			{
				if (id_onUpdate_FF == IntPtr.Zero)
					id_onUpdate_FF = JNIEnv.GetMethodID (class_ref, "onUpdate", "(FF)V");
				// The floats fill the two slots of "(FF)V" in order.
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
