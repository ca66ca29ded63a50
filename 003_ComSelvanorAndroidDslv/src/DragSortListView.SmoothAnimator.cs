/*
 * Wraps the Java SmoothAnimator inner class, a Runnable that DropAnimator, LiftAnimator and
 * RemoveAnimator extend. It exposes Start, Cancel, Run, the OnStart, OnStop and OnUpdate hooks,
 * Transform(float) and the protected Java field mStartTime. Every member is virtual and forwards
 * through a method or field ID kept after the first use. The three subclasses override some hooks
 * and replace ThresholdClass and ThresholdType, so the shared wrappers here dispatch against
 * whichever subclass they run on. The constructor takes the enclosing view, a float and an int.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Selvanor.Android.Dslv
{
	public partial class DragSortListView
	{

		// Metadata.xml XPath class reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']"
		[global::Android.Runtime.Register("com/selvanor/android/dslv/DragSortListView$SmoothAnimator", DoNotGenerateAcw = true)]
		public partial class SmoothAnimator : global::Java.Lang.Object, global::Java.Lang.IRunnable
		{
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					// Holds SmoothAnimator's class once looked up. The subclasses keep their own
					// handles in fields of the same name.
					return JNIEnv.FindClass ("com/selvanor/android/dslv/DragSortListView$SmoothAnimator", ref java_class_handle);
				}
			}

			/// <summary>
			/// Subclasses override this, so on a DropAnimator the non-virtual branches below target
			/// DropAnimator's Java methods and not SmoothAnimator's.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (SmoothAnimator); }
			}

			/// <summary>
			/// Used both by the runtime to wrap existing objects and by the subclass constructors,
			/// which pass IntPtr.Zero so this base creates no Java object.
			/// </summary>
			protected SmoothAnimator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']/constructor[@name='DragSortListView.SmoothAnimator' and count(parameter)=3 and parameter[1][@type='com.selvanor.android.dslv.DragSortListView'] and parameter[2][@type='float'] and parameter[3][@type='int']]"
			[Register (".ctor", "(Lcom/selvanor/android/dslv/DragSortListView;FI)V", "")]
			public unsafe SmoothAnimator (Com.Selvanor.Android.Dslv.DragSortListView __self, float p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Nonzero means a peer already exists. The early return also keeps subclass
				// construction from making a second object.
				if (Handle != IntPtr.Zero)
					return;

				// The Java class is inner to DragSortListView, so the enclosing view comes first,
				// then the float and the int, matching
				// "(Lcom/selvanor/android/dslv/DragSortListView;FI)V".
				var __p = stackalloc JValue [3];
				__p [0] = new JValue (__self);
				__p [1] = new JValue (p1);
				__p [2] = new JValue (p2);
				// Reached for any managed subclass, including DropAnimator, LiftAnimator and
				// RemoveAnimator if constructed through this constructor. The instance is then
				// created from that type's registered Java class.
				if (GetType () != typeof (SmoothAnimator)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";FI)V", __p), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";FI)V", __p);
					return;
				}

				if (id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI == IntPtr.Zero)
					id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/selvanor/android/dslv/DragSortListView;FI)V");
				// Allocation first, handle binding next, constructor last, so the managed peer is
				// known before Java construction code runs.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI, __p), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_selvanor_android_dslv_DragSortListView_FI, __p);
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']/field[@name='mStartTime']"
			[Register ("mStartTime")]
			protected long MStartTime {
				// Reads the Java long field mStartTime directly, with no Java method in between.
				// The field ID, for type "J", is looked up once and shared by the getter and
				// setter.
				get {
					if (mStartTime_jfieldId == IntPtr.Zero)
						mStartTime_jfieldId = JNIEnv.GetFieldID (class_ref, "mStartTime", "J");
					// Each read crosses into Java, so the value is never cached on the managed
					// side.
					return JNIEnv.GetLongField (Handle, mStartTime_jfieldId);
				}
				set {
					if (mStartTime_jfieldId == IntPtr.Zero)
						mStartTime_jfieldId = JNIEnv.GetFieldID (class_ref, "mStartTime", "J");
					// Writes straight into the Java field. Any Java code that reads mStartTime
					// sees the new value on its next read.
					JNIEnv.SetField (Handle, mStartTime_jfieldId, value);
				}
			}
			/// <summary>
			/// Starts at zero. Whichever accessor runs first fills it.
			/// </summary>
			static IntPtr mStartTime_jfieldId;

			static Delegate cb_cancel;
#pragma warning disable 0169
			static Delegate GetCancelHandler ()
			{
				if (cb_cancel == null)
					cb_cancel = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Cancel);
				return cb_cancel;
			}

			static void n_Cancel (IntPtr jnienv, IntPtr native__this)
			{
				// Java's cancel() on an object with a managed peer reaches Cancel, which may be
				// overridden.
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.SmoothAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Cancel ();
			}
#pragma warning restore 0169

			static IntPtr id_cancel;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']/method[@name='cancel' and count(parameter)=0]"
			[Register ("cancel", "()V", "GetCancelHandler")]
			public virtual unsafe void Cancel ()
			{
				if (id_cancel == IntPtr.Zero)
					id_cancel = JNIEnv.GetMethodID (class_ref, "cancel", "()V");
				// Virtual when the runtime type equals ThresholdType. Otherwise the call goes
				// non-virtually to cancel in ThresholdClass, which may be a subclass's class.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_cancel);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cancel", "()V"));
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
				// Routes Java's onStart hook to OnStart, which the subclass wrappers override.
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.SmoothAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnStart ();
			}
#pragma warning restore 0169

			static IntPtr id_onStart;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']/method[@name='onStart' and count(parameter)=0]"
			[Register ("onStart", "()V", "GetOnStartHandler")]
			public virtual unsafe void OnStart ()
			{
				if (id_onStart == IntPtr.Zero)
					id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
				// On a DropAnimator, ThresholdType is DropAnimator, so an exact DropAnimator still
				// passes this test and Java picks onStart virtually.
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
				// Routes Java's onStop hook to the managed OnStop.
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.SmoothAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnStop ();
			}
#pragma warning restore 0169

			static IntPtr id_onStop;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']/method[@name='onStop' and count(parameter)=0]"
			[Register ("onStop", "()V", "GetOnStopHandler")]
			public virtual unsafe void OnStop ()
			{
				if (id_onStop == IntPtr.Zero)
					id_onStop = JNIEnv.GetMethodID (class_ref, "onStop", "()V");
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
				// Passes both floats from Java to OnUpdate in order.
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.SmoothAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnUpdate (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_onUpdate_FF;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']/method[@name='onUpdate' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
			[Register ("onUpdate", "(FF)V", "GetOnUpdate_FFHandler")]
			public virtual unsafe void OnUpdate (float p0, float p1)
			{
				if (id_onUpdate_FF == IntPtr.Zero)
					id_onUpdate_FF = JNIEnv.GetMethodID (class_ref, "onUpdate", "(FF)V");
				// Two float slots in the order "(FF)V" expects.
				var __p = stackalloc JValue [2];
				__p [0] = new JValue (p0);
				__p [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onUpdate_FF, __p);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onUpdate", "(FF)V"), __p);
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
				// Java runs run() on a Runnable. For an object with a managed peer, that call
				// reaches the managed Run here.
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.SmoothAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Run ();
			}
#pragma warning restore 0169

			static IntPtr id_run;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']/method[@name='run' and count(parameter)=0]"
			[Register ("run", "()V", "GetRunHandler")]
			public virtual unsafe void Run ()
			{
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
				// A subclass that does not override Run still reaches the Java run through this
				// branch.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
			}

			static Delegate cb_start;
#pragma warning disable 0169
			static Delegate GetStartHandler ()
			{
				if (cb_start == null)
					cb_start = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Start);
				return cb_start;
			}

			static void n_Start (IntPtr jnienv, IntPtr native__this)
			{
				// Routes Java's start() to the managed Start of the peer.
				Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.SmoothAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Start ();
			}
#pragma warning restore 0169

			static IntPtr id_start;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']/method[@name='start' and count(parameter)=0]"
			[Register ("start", "()V", "GetStartHandler")]
			public virtual unsafe void Start ()
			{
				if (id_start == IntPtr.Zero)
					id_start = JNIEnv.GetMethodID (class_ref, "start", "()V");
				// Start carries no arguments, so only the dispatch choice differs between the two
				// branches.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_start);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "start", "()V"));
			}

			static Delegate cb_transform_F;
#pragma warning disable 0169
			static Delegate GetTransform_FHandler ()
			{
				if (cb_transform_F == null)
					cb_transform_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float>) n_Transform_F);
				return cb_transform_F;
			}

			static float n_Transform_F (IntPtr jnienv, IntPtr native__this, float p0)
			{
				// The float that Transform returns goes back to Java as the result of transform,
				// so a managed override replaces the Java result.
				return Java.Lang.Object.GetObject<Com.Selvanor.Android.Dslv.DragSortListView.SmoothAnimator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Transform (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// "(F)F" takes one float and returns one float. CallFloatMethod passes Java's result
			/// back unchanged.
			/// </summary>
			static IntPtr id_transform_F;
			// Metadata.xml XPath method reference: path="/api/package[@name='']/class[@name='DragSortListView.SmoothAnimator']/method[@name='transform' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("transform", "(F)F", "GetTransform_FHandler")]
			public virtual unsafe float Transform (float p0)
			{
				if (id_transform_F == IntPtr.Zero)
					id_transform_F = JNIEnv.GetMethodID (class_ref, "transform", "(F)F");
				// One slot carries p0 to Java.
				var __p = stackalloc JValue [1];
				__p [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod (Handle, id_transform_F, __p);
				else
					return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "transform", "(F)F"), __p);
			}

		}

	}
}
